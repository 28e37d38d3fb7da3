/*
 * Keeps the settings of fifteen external links as string-to-string dictionaries, one per link. The
 * constructor seeds each dictionary with defaults, and leerConfigFile then overwrites them from an
 * XML file. Reading walks every element of that file, and for an element whose name matches a link
 * it copies chosen attributes into that link's dictionary. The public accessors read those strings
 * back: flags are true only for the exact text "true", and paths are returned as stored. Callers
 * should construct, then call leerConfigFile, then query, because a few keys exist only after
 * reading.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace Modelo.Configuracion
{
    /// <summary>
    /// All state lives in the private dictionaries below. Callers reach it through the per-link
    /// accessors or the getOpciones methods, and those methods hand out the same dictionary
    /// instance, so edits a caller makes through them change what the accessors return.
    /// </summary>
    public class ConfiguracionEnlaces
    {
        /// <summary>
        /// One dictionary per link, keyed by attribute name. Values are strings, and after reading
        /// a value can be null when its attribute is absent from the matching element.
        /// </summary>
        Dictionary<string, string> opcionesKodak;
        Dictionary<string, string> opcionesDigora;
        Dictionary<string, string> opcionesDBSWin;
        Dictionary<string, string> opcionesSidexis;
        Dictionary<string, string> opcionesVixWin;
        Dictionary<string, string> opcionesSoproImaging;
        Dictionary<string, string> opcionesCliniview;
        /// <summary>
        /// Filled from the XML element named "Hyperion", not from one named after this field; its
        /// accessors are raymageOn, getRutaRaymage and getOpcionesRayMage.
        /// </summary>
        Dictionary<string, string> opcionesRaymage;
        Dictionary<string, string> opcionesIRYS;
        Dictionary<string, string> opcionesFlorida;
        Dictionary<string, string> opcionesEasydent;
        Dictionary<string, string> opcionesRomexis;
        Dictionary<string, string> opcionesQuickVision;
        Dictionary<string, string> opcionesTriana;
        Dictionary<string, string> opcionesSmartdent;


        /// <summary>
        /// Seeds every key the accessors read, so a fresh instance can be queried before any file
        /// is read. An "activado" seeded as "" reads as false. Other flags take the literal "true"
        /// or "false" given here, and paths start as "" or a fixed location.
        /// </summary>
        public ConfiguracionEnlaces()
        {
            opcionesKodak = new Dictionary<string, string>();
            opcionesKodak.Add("activado", "");
            opcionesKodak.Add("ejecutable", "");

            opcionesDigora = new Dictionary<string, string>();
            opcionesDigora.Add("activado", "");


            // The "fechapordefecto" key is not seeded here, so getFechaPorDefecto throws
            // KeyNotFoundException until leerConfigFile has added that key.
            opcionesDBSWin = new Dictionary<string, string>();
            opcionesDBSWin.Add("activado", "");
            opcionesDBSWin.Add("ejecutable", "");
            opcionesDBSWin.Add("rutaIntercambio", @"C:\ProgramData\Duerr\temp\");
            opcionesDBSWin.Add("ficheroIntercambio", "patimport.txt");
            opcionesDBSWin.Add("snombrecli", "true");
            opcionesDBSWin.Add("codigo", "true");
            opcionesDBSWin.Add("fechanacimiento", "false");
            opcionesDBSWin.Add("spoblacioncli", "false");
            opcionesDBSWin.Add("sdomiciliocli", "false");
            opcionesDBSWin.Add("stelefonocli", "false");
            opcionesDBSWin.Add("scodpostalcli", "false");

            // Reading never sets "snombrecli" for this link, so it keeps "true" unless a caller
            // changes it through getOpcionesSidexis.
            opcionesSidexis = new Dictionary<string, string>();
            opcionesSidexis.Add("activado", "");
            opcionesSidexis.Add("ejecutable", "");
            opcionesSidexis.Add("rutaMailbox", @"C:\siomin.sdx");
            opcionesSidexis.Add("snombrecli", "true");
            opcionesSidexis.Add("fechanacimiento", "true");
            opcionesSidexis.Add("codigo", "true");
            opcionesSidexis.Add("icodcli","false");

            opcionesVixWin = new Dictionary<string, string>();
            opcionesVixWin.Add("activado", "");
            opcionesVixWin.Add("ejecutable", "");
            opcionesVixWin.Add("rutaImagenes", "");
            opcionesVixWin.Add("snombrecli", "true");
            opcionesVixWin.Add("codigovx", "true");

            opcionesSoproImaging = new Dictionary<string, string>();
            opcionesSoproImaging.Add("activado", "");
            opcionesSoproImaging.Add("ejecutable", "");
            opcionesSoproImaging.Add("rutaImagenes", "");
            opcionesSoproImaging.Add("snombrecli", "true");
            opcionesSoproImaging.Add("codigosopro", "false");
            opcionesSoproImaging.Add("codigo", "true");

            opcionesCliniview = new Dictionary<string, string>();
            opcionesCliniview.Add("activado", "");
            opcionesCliniview.Add("ejecutable", "");
            opcionesCliniview.Add("rutaIntercambio", "");
            opcionesCliniview.Add("codigo", "false");
            opcionesCliniview.Add("icodcli", "true");

            opcionesRaymage = new Dictionary<string, string>();
            opcionesRaymage.Add("activado", "");
            opcionesRaymage.Add("ejecutable", "");
            opcionesRaymage.Add("snombrecli", "true");
            opcionesRaymage.Add("codigo","true");
            opcionesRaymage.Add("codigohyperion","false");

            // "tipoconexion" starts as "1", which is also the value tipoConexionOn falls back to
            // for anything other than "2".
            opcionesIRYS = new Dictionary<string, string>();
            opcionesIRYS.Add("activado", "");
            opcionesIRYS.Add("ejecutable", "");
            opcionesIRYS.Add("snombrecli", "false");
            opcionesIRYS.Add("icodcli","false");
            opcionesIRYS.Add("codigo","true");
            opcionesIRYS.Add("BDIRYS", "");
            opcionesIRYS.Add("nuevoenlace","");
            opcionesIRYS.Add("tipoconexion","1");

            opcionesFlorida = new Dictionary<string, string>();
            opcionesFlorida.Add("activado", "");
            opcionesFlorida.Add("ejecutable", "");
            opcionesFlorida.Add("codigo","true");
            opcionesFlorida.Add("snombrecli","true");

            // "rutaIntercambio" stays "" until reading derives it from "ejecutable". The keys
            // "genero", "codigo" and "campo24" are never read from the file, so they stay "true".
            opcionesEasydent = new Dictionary<string, string>();
            opcionesEasydent.Add("activado", "");
            opcionesEasydent.Add("ejecutable", "");
            opcionesEasydent.Add("rutaIntercambio", "");
            opcionesEasydent.Add("snombrecli", "true");
            opcionesEasydent.Add("fechanacimiento", "true");
            opcionesEasydent.Add("genero", "true");
            opcionesEasydent.Add("codigo", "true");
            opcionesEasydent.Add("sdomiciliocli", "true");
            opcionesEasydent.Add("scodpostalcli", "true");
            opcionesEasydent.Add("stelefonocli", "true");
            opcionesEasydent.Add("smovilcli", "true");
            opcionesEasydent.Add("campo24", "true");

            // This is the only link whose "activado" is seeded as "true", so romexisOn is true
            // when the file has no Romexis element. "rutaIntercambio" is not seeded; reading adds
            // it only for a non-empty "ejecutable".
            opcionesRomexis = new Dictionary<string, string>();
            opcionesRomexis.Add("activado", "true");
            opcionesRomexis.Add("ejecutable", "");
            opcionesRomexis.Add("codigo", "true");
            opcionesRomexis.Add("snombrecli", "true");
            opcionesRomexis.Add("fechanacimiento", "true");

            opcionesQuickVision = new Dictionary<string, string>();
            opcionesQuickVision.Add("activado", "");
            opcionesQuickVision.Add("ejecutable", "");
            opcionesQuickVision.Add("unidad", "");
            opcionesQuickVision.Add("codigo", "true");
            opcionesQuickVision.Add("snombrecli", "true");

            opcionesTriana = new Dictionary<string, string>();
            opcionesTriana.Add("activado", "");
            opcionesTriana.Add("ejecutable", "");
            opcionesTriana.Add("ficheroIntercambio", "EnlaceTriana.INI");
            opcionesTriana.Add("codigo", "true");
            opcionesTriana.Add("snombrecli", "true");
            opcionesTriana.Add("fechanacimiento", "true");

            opcionesSmartdent = new Dictionary<string, string>();
            opcionesSmartdent.Add("activado", "");
            opcionesSmartdent.Add("ejecutable", "");
            opcionesSmartdent.Add("codigosd", "true");
            opcionesSmartdent.Add("snombrecli", "true");
            opcionesSmartdent.Add("fechanacimiento", "true");
        }

        /// <summary>
        /// Reads the file forward-only with XmlReader, and exceptions from XmlReader.Create or
        /// Read, such as for a missing file or malformed XML, reach the caller. Unmatched elements
        /// are skipped. If a link's element appears more than once, the last one wins, because each
        /// match overwrites the same keys.
        /// </summary>
        public void leerConfigFile(string configFile)
        {
            
            XmlReader reader = XmlReader.Create(configFile);
            while (reader.Read())
            {
                // Only start tags are examined, while the reader sits on the element so its
                // attributes are readable. GetAttribute returns null for an absent attribute, and
                // that null replaces the seeded default, so a flag then reads as false and a path
                // getter returns null.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Element names compare case-sensitively, so the file must spell them exactly
                    // as written here, e.g. "CliniView" and "SmartDent".
                    if(reader.Name == "Kodak")
                    {
                        opcionesKodak["activado"] = reader.GetAttribute("activado");
                        opcionesKodak["ejecutable"] = reader.GetAttribute("ejecutable");
                    }
                    else if(reader.Name == "Digora")
                    {
                        opcionesDigora["activado"] = reader.GetAttribute("activado");
                    }
                    else if(reader.Name == "DBSWin")
                    {
                        opcionesDBSWin["activado"] = reader.GetAttribute("activado");
                        opcionesDBSWin["ejecutable"] = reader.GetAttribute("ejecutable");
                        opcionesDBSWin["rutaIntercambio"] = reader.GetAttribute("rutaIntercambio");
                        opcionesDBSWin["ficheroIntercambio"] = reader.GetAttribute("ficheroIntercambio");
                        opcionesDBSWin["snombrecli"] = reader.GetAttribute("snombrecli");
                        opcionesDBSWin["codigo"] = reader.GetAttribute("codigo");
                        opcionesDBSWin["spoblacioncli"] = reader.GetAttribute("spoblacioncli");
                        opcionesDBSWin["sdomiciliocli"] = reader.GetAttribute("sdomiciliocli");
                        opcionesDBSWin["stelefonocli"] = reader.GetAttribute("stelefonocli");
                        opcionesDBSWin["scodpostalcli"] = reader.GetAttribute("scodpostalcli");
                        opcionesDBSWin["fechanacimiento"] = reader.GetAttribute("fechanacimiento");
                        // Assigning through the indexer creates this key, which the constructor
                        // never adds. Before this line runs, the key is absent.
                        opcionesDBSWin["fechapordefecto"] = reader.GetAttribute("fechapordefecto");
                    }
                    else if(reader.Name == "Sidexis")
                    {
                        // Every key set here was seeded, so reading only replaces values.
                        // "snombrecli" is left out and keeps its default.
                        opcionesSidexis["activado"] = reader.GetAttribute("activado");
                        opcionesSidexis["ejecutable"] = reader.GetAttribute("ejecutable");
                        opcionesSidexis["rutaMailbox"] = reader.GetAttribute("rutaMailbox");
                        opcionesSidexis["fechanacimiento"] = reader.GetAttribute("fechanacimiento");
                        opcionesSidexis["codigo"] = reader.GetAttribute("codigo");
                        opcionesSidexis["icodcli"] = reader.GetAttribute("icodcli");
                    }
                    else if(reader.Name == "VixWin")
                    {
                        opcionesVixWin["activado"] = reader.GetAttribute("activado");
                        opcionesVixWin["ejecutable"] = reader.GetAttribute("ejecutable");
                        opcionesVixWin["rutaImagenes"] = reader.GetAttribute("rutaImagenes");
                        opcionesVixWin["snombrecli"] = reader.GetAttribute("snombrecli");
                        opcionesVixWin["codigovx"] = reader.GetAttribute("codigovx");
                    }
                    else if(reader.Name == "SoproImaging")
                    {
                        // "rutaImagenes" is not read for this link, so getRutaImagenesSopro keeps
                        // returning the constructor's "".
                        opcionesSoproImaging["activado"] = reader.GetAttribute("activado");
                        opcionesSoproImaging["ejecutable"] = reader.GetAttribute("ejecutable");
                        opcionesSoproImaging["snombrecli"] = reader.GetAttribute("snombrecli");
                        opcionesSoproImaging["codigosopro"] = reader.GetAttribute("codigosopro");
                        opcionesSoproImaging["codigo"] = reader.GetAttribute("codigo");
                    }
                    else if(reader.Name == "CliniView")
                    {
                        opcionesCliniview["activado"] = reader.GetAttribute("activado");
                        opcionesCliniview["ejecutable"] = reader.GetAttribute("ejecutable");
                        opcionesCliniview["rutaIntercambio"] = reader.GetAttribute("rutaIntercambio");
                        opcionesCliniview["codigo"] = reader.GetAttribute("codigo");
                        opcionesCliniview["icodcli"] = reader.GetAttribute("icodcli");
                    }
                    else if(reader.Name == "Hyperion")
                    {
                        // The "Hyperion" element is the one that fills opcionesRaymage.
                        opcionesRaymage["activado"] = reader.GetAttribute("activado");
                        opcionesRaymage["ejecutable"] = reader.GetAttribute("ejecutable");
                        opcionesRaymage["snombrecli"] = reader.GetAttribute("snombrecli");
                        opcionesRaymage["codigo"] = reader.GetAttribute("codigo");
                        opcionesRaymage["codigohyperion"] = reader.GetAttribute("codigohyperion");
                    }
                    else if(reader.Name == "IRYS")
                    {
                        opcionesIRYS["activado"] = reader.GetAttribute("activado");
                        opcionesIRYS["ejecutable"] = reader.GetAttribute("ejecutable");
                        opcionesIRYS["snombrecli"] = reader.GetAttribute("snombrecli");
                        opcionesIRYS["icodcli"] = reader.GetAttribute("icodcli");
                        opcionesIRYS["codigo"] = reader.GetAttribute("codigo");
                        opcionesIRYS["BDIRYS"] = reader.GetAttribute("BDIRYS");
                        opcionesIRYS["nuevoenlace"] = reader.GetAttribute("nuevoenlace");
                        opcionesIRYS["tipoconexion"] = reader.GetAttribute("tipoconexion");
                    }
                    else 
                    {
                        // Nesting the rest of the chain under this else behaves like continuing
                        // the else-if chain: at most one branch runs for each element.
                        if(reader.Name == "Florida")
                        {
                            // Only these two keys are read. "codigo" and "snombrecli" keep "true",
                            // so nombreFloridaOn is true unless a caller changes the dictionary.
                            opcionesFlorida["activado"] = reader.GetAttribute("activado");
                            opcionesFlorida["ejecutable"] = reader.GetAttribute("ejecutable");
                        }
                        else if(reader.Name == "Easydent")
                        {
                            opcionesEasydent["activado"] = reader.GetAttribute("activado");
                            // The chained assignment stores "ejecutable" and keeps the same value
                            // in ruta, which is used to derive the exchange folder.
                            string ruta = opcionesEasydent["ejecutable"] = reader.GetAttribute("ejecutable");
                            if (!string.IsNullOrEmpty(ruta))
                            {
                                // Cuts the string at its last backslash. For
                                // "C:\Apps\Easy\easy.exe" that backslash is at index 12, and
                                // Remove(12) leaves "C:\Apps\Easy". A non-empty value with no
                                // backslash gives index -1, and Remove throws
                                // ArgumentOutOfRangeException. A null or empty value skips this,
                                // so the previous "rutaIntercambio" stays.
                                opcionesEasydent["rutaIntercambio"] = ruta.Remove(ruta.LastIndexOf('\\'));
                            }
                            opcionesEasydent["snombrecli"] = reader.GetAttribute("snombrecli");
                            opcionesEasydent["fechanacimiento"] = reader.GetAttribute("fechanacimiento");
                            opcionesEasydent["sdomiciliocli"] = reader.GetAttribute("sdomiciliocli");
                            opcionesEasydent["scodpostalcli"] = reader.GetAttribute("cpostal");
                            opcionesEasydent["stelefonocli"] = reader.GetAttribute("stelefonocli");
                            opcionesEasydent["smovilcli"] = reader.GetAttribute("smovilcli");
                        }
                        else if (reader.Name == "Romexis")
                        {
                            opcionesRomexis["activado"] = reader.GetAttribute("activado");
                            string ruta = opcionesRomexis["ejecutable"] = reader.GetAttribute("ejecutable");
                            // The only place opcionesRomexis gets a "rutaIntercambio" key, using
                            // the same last-backslash cut as Easydent. No accessor returns it; it
                            // is reachable only through getOpcionesRomexis.
                            if (!string.IsNullOrEmpty(ruta)) opcionesRomexis["rutaIntercambio"] = ruta.Remove(ruta.LastIndexOf('\\'));
                        }
                        else if(reader.Name == "QuickVision")
                        {
                            opcionesQuickVision["activado"] = reader.GetAttribute("activado");
                            opcionesQuickVision["ejecutable"] = reader.GetAttribute("ejecutable");
                            opcionesQuickVision["unidad"] = reader.GetAttribute("unidad");
                        }
                        else if (reader.Name == "Triana")
                        {
                            // "fechanacimiento" is not read here and keeps its seeded "true".
                            opcionesTriana["activado"] = reader.GetAttribute("activado");
                            opcionesTriana["ejecutable"] = reader.GetAttribute("ejecutable");
                            opcionesTriana["ficheroIntercambio"] = reader.GetAttribute("ficheroIntercambio");
                            opcionesTriana["codigo"] = reader.GetAttribute("codigo");
                            opcionesTriana["snombrecli"] = reader.GetAttribute("snombrecli");
                        }
                        else if (reader.Name == "SmartDent")
                        {
                            // As with Triana, "fechanacimiento" is not read and keeps "true".
                            opcionesSmartdent["activado"] = reader.GetAttribute("activado");
                            opcionesSmartdent["ejecutable"] = reader.GetAttribute("ejecutable");
                            opcionesSmartdent["codigosd"] = reader.GetAttribute("codigosd");
                            opcionesSmartdent["snombrecli"] = reader.GetAttribute("snombrecli");
                        }
                    }
                }
            }
            // Releases the file once every node has been read.
            reader.Close();
        }

        /// <summary>
        /// Every boolean accessor follows this pattern: an exact, case-sensitive comparison with
        /// "true". So "", null, "True" and "1" all give false. The indexer would throw
        /// KeyNotFoundException only for an unseeded key.
        /// </summary>
        public bool kodakOn() { return opcionesKodak["activado"] == "true" ? true : false; }
        public string getRutaKodak() { return opcionesKodak["ejecutable"]; }
        /// <summary>
        /// Changes only the in-memory value. Nothing in this class writes the settings back to a
        /// file.
        /// </summary>
        public void setRutaKodak(string ruta) { opcionesKodak["ejecutable"] = ruta; }

        public bool digoraOn() { return opcionesDigora["activado"] == "true" ? true : false; }

        public bool dbswinOn() { return opcionesDBSWin["activado"] == "true" ? true : false; }
        public string getRutaDBSWin() { return opcionesDBSWin["ejecutable"]; }
        public string getRutaIntercambioDBSWin() { return opcionesDBSWin["rutaIntercambio"]; }
        public string getFicheroIntercambioDBSWin() { return opcionesDBSWin["ficheroIntercambio"]; }
        /// <summary>
        /// Despite its name, this reads the DBSWin "codigo" flag.
        /// </summary>
        public bool numeroDbsOn() { return opcionesDBSWin["codigo"] == "true" ? true : false; }
        public bool direccionDbsOn() { return opcionesDBSWin["sdomiciliocli"] == "true" ? true : false; }
        public bool poblacionDbsOn() { return opcionesDBSWin["spoblacioncli"] == "true" ? true : false; }
        public bool telefonoDbsOn() { return opcionesDBSWin["stelefonocli"] == "true" ? true : false; }
        public bool codigoPostalDbsOn() { return opcionesDBSWin["scodpostalcli"] == "true" ? true : false; }
        public bool fechanacimientoDbsOn() { return opcionesDBSWin["fechanacimiento"] == "true" ? true : false; }
        /// <summary>
        /// Throws KeyNotFoundException if leerConfigFile has not run. After a read whose DBSWin
        /// element lacks the attribute, or that has no DBSWin element, the returned value is null
        /// or the call throws respectively.
        /// </summary>
        public string getFechaPorDefecto() { return opcionesDBSWin["fechapordefecto"]; }
        /// <summary>
        /// Returns the live dictionary, not a copy, so a caller's writes affect the DBSWin
        /// accessors.
        /// </summary>
        public Dictionary<string,string> getOpcionesDBSWin() { return opcionesDBSWin; }

        public bool sidexisOn() { return opcionesSidexis["activado"] == "true" ? true : false; }
        public string getRutaSidexis() { return opcionesSidexis["ejecutable"]; }
        public string getRutaMailBoxSidexis() { return opcionesSidexis["rutaMailbox"]; }
        public bool codigoSidexisOn() { return opcionesSidexis["codigo"] == "true" ? true : false; }
        public Dictionary<string, string> getOpcionesSidexis() { return opcionesSidexis; }

        public bool vixWinOn() { return opcionesVixWin["activado"] == "true" ? true : false; }
        public string getRutaVixWin() { return opcionesVixWin["ejecutable"]; }
        public string getRutaImagenesVixWin() { return opcionesVixWin["rutaImagenes"]; }
        public Dictionary<string, string> getOpcionesVixWin() { return opcionesVixWin; }

        public bool SoproOn() { return opcionesSoproImaging["activado"] == "true" ? true : false; }
        public string getRutaSopro() { return opcionesSoproImaging["ejecutable"]; }
        public string getRutaImagenesSopro() { return opcionesSoproImaging["rutaImagenes"]; }
        public Dictionary<string, string> getOpcionesSopro() { return opcionesSoproImaging; }
        /// <summary>
        /// Reads the opcionesSoproImaging "codigo" flag, seeded "true".
        /// </summary>
        public bool codigoEnabled() { return opcionesSoproImaging["codigo"] == "true" ? true : false; }

        public bool CliniViewOn() { return opcionesCliniview["activado"] == "true" ? true : false; }
        public string getRutaCliniview() { return opcionesCliniview["ejecutable"]; }
        public string getRutaIntercambioCliniview() { return opcionesCliniview["rutaIntercambio"]; }
        public Dictionary<string, string> getOpcionesCliniview() { return opcionesCliniview; }

        public bool raymageOn() { return opcionesRaymage["activado"] == "true" ? true : false; }
        public string getRutaRaymage() { return opcionesRaymage["ejecutable"]; }
        public Dictionary<string, string> getOpcionesRayMage() { return opcionesRaymage; }

        public bool iRYSOn() { return opcionesIRYS["activado"] == "true" ? true : false; }
        public string getRutaIRYS() { return opcionesIRYS["ejecutable"]; }
        public string getBDIRYS() { return opcionesIRYS["BDIRYS"]; }
        /// <summary>
        /// Seeded "false", so this is false unless the file supplies "true".
        /// </summary>
        public bool nombreIRYSOn() { return opcionesIRYS["snombrecli"] == "true" ? true : false; }
        /// <summary>
        /// Returns 2 only when the stored text is exactly "2". Any other value, including "1", "",
        /// null or "3", returns 1.
        /// </summary>
        public int tipoConexionOn() { return opcionesIRYS["tipoconexion"] == "2" ? 2 : 1; }
        /// <summary>
        /// "nuevoenlace" is seeded "", so this is false until the file sets it to "true".
        /// </summary>
        public bool nuevoenlaceOn() { return opcionesIRYS["nuevoenlace"] == "true" ? true : false; }
        public Dictionary<string, string> getOpcionesIrys() { return opcionesIRYS; }

        public bool floridaOn() { return opcionesFlorida["activado"] == "true" ? true : false; }
        public string getRutaFlorida() { return opcionesFlorida["ejecutable"]; }
        public bool nombreFloridaOn() { return opcionesFlorida["snombrecli"] == "true" ? true : false; }
        public Dictionary<string, string> getOpcionesFlorida() { return opcionesFlorida; }

        public bool easydentOn() { return opcionesEasydent["activado"] == "true" ? true : false; }
        public string getRutaEasydent() { return opcionesEasydent["ejecutable"]; }
        /// <summary>
        /// Recomputes the folder from "ejecutable" on each call instead of returning the stored
        /// "rutaIntercambio". For "C:\Apps\Easy\easy.exe" it returns "C:\Apps\Easy". With the
        /// seeded "", LastIndexOf gives -1 and Remove throws ArgumentOutOfRangeException. A null
        /// value makes ToString throw NullReferenceException.
        /// </summary>
        public string getRutaIntercambioEasydent()
        {
            var ruta = (opcionesEasydent["ejecutable"]).ToString();
            return ruta.Remove(ruta.LastIndexOf('\\'));
        }
        public bool direccionEasydentOn() { return opcionesEasydent["sdomiciliocli"] == "true" ? true : false; }
        /// <summary>
        /// This reads "scodpostalcli", which the file reading fills for Easydent from the
        /// "cpostal" attribute.
        /// </summary>
        public bool codigoPostalEasydentOn() { return opcionesEasydent["scodpostalcli"] == "true" ? true : false; }
        public bool telefonoEasydentOn() { return opcionesEasydent["stelefonocli"] == "true" ? true : false; }
        public bool movilEasydentOn() { return opcionesEasydent["smovilcli"] == "true" ? true : false; }
        public Dictionary<string, string> getOpcionesEasydent() { return opcionesEasydent; }

        public bool romexisOn() { return opcionesRomexis["activado"] == "true" ? true : false; }
        public string getRutaRomexis() { return opcionesRomexis["ejecutable"]; }
        /// <summary>
        /// Through this live dictionary a caller can read the "rutaIntercambio" that reading
        /// derives, since no dedicated accessor exists for it.
        /// </summary>
        public Dictionary<string, string> getOpcionesRomexis() { return opcionesRomexis; }

        public bool QuickVisionOn() { return opcionesQuickVision["activado"] == "true" ? true : false; }
        public string getRutaQuickVision() { return opcionesQuickVision["ejecutable"]; }
        /// <summary>
        /// Returned as stored: "" by default, or null if the QuickVision element lacks "unidad".
        /// </summary>
        public string getUnidadQuickVision() { return opcionesQuickVision["unidad"]; }
        public Dictionary<string, string> getOpcionesQuickVision() { return opcionesQuickVision; }


        public bool TrianaOn() { return opcionesTriana["activado"] == "true" ? true : false; }
        public string getRutaTriana() { return opcionesTriana["ejecutable"]; }
        /// <summary>
        /// "codigo" and "snombrecli" are read from the Triana element, so a missing attribute makes
        /// these false even though both are seeded "true".
        /// </summary>
        public bool codigoTriana() { return opcionesTriana["codigo"] == "true" ? true : false; }
        public bool nombreTriana() { return opcionesTriana["snombrecli"] == "true" ? true : false; }
        public Dictionary<string, string> getOpcionesTriana() { return opcionesTriana; }

        /// <summary>
        /// Same exact "true" test as the other flags, just held in a local before returning.
        /// </summary>
        public bool SmartDentOn() { bool smardon= opcionesSmartdent["activado"] == "true" ? true : false ;
            return smardon;
        }
        public string getRutaSmartdent() { return opcionesSmartdent["ejecutable"]; }
        /// <summary>
        /// This reads "codigosd", not "codigo". Like the name flag below, it comes from the
        /// SmartDent element when present.
        /// </summary>
        public bool codigoSmartdent() { return opcionesSmartdent["codigosd"] == "true" ? true : false; }
        public bool nombreSmartdent() { return opcionesSmartdent["snombrecli"] == "true" ? true : false; }
        public Dictionary<string, string> getOpcionesSmartdent() { return opcionesSmartdent; }
    }
}
