/*
 * Builds the Spanish text that describes a mail rule: whom it applies to, its conditions joined by
 * "y", and its action. The two helpers return null for any value that cannot be resolved, and
 * obtenerTextoRegla then replaces the whole text with "La regla no está bien definida".
 */
using System;
using System.Collections.Generic;

using Modelo.Entidades;

using Modelo.Servicios.ServicioComun.Util;


namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public static class ReglasCorreoHelper
    {
        /// <summary>
        /// idcondicion is matched by its string form: "0" means no condition and returns "", which
        /// callers treat differently from null; "1" looks up the sender account; "2" to "5" map
        /// straight to enum values.
        /// </summary>
        public static string obtenerTextoCondicion(string instancia, int cod_ope, object idcondicion, object condicion)
        {
            if (idcondicion == null)
                return null;

            cuencorreo cp;
            switch (idcondicion.ToString())
            {
                case "0":
                    return "";
                case "1":
                    // Values may arrive as DBNull, so that is rejected along with null before the
                    // account lookup.
                    if (condicion != null && !(condicion is System.DBNull) && (cp = ServicioCorreo.obtenerCuentaRegla(instancia, condicion.ToString(), cod_ope)) != null)
                        return ReglasCorreo.GetCondicion(ReglasCorreo.condiciones.remitente) + " '" + cp.NombreMail + " <" + cp.CuentaMail + ">'";
                    else
                        return null;
                case "2":
                case "3":
                case "4":
                case "5":
                    // Example: idcondicion 3 with condicion "factura" gives the text of
                    // condiciones value 3 followed by " 'factura'".
                    if (condicion != null && !(condicion is System.DBNull) && !string.IsNullOrEmpty(condicion.ToString().Trim()))
                        return ReglasCorreo.GetCondicion((ReglasCorreo.condiciones)Convert.ToInt32(idcondicion)) + " '" + condicion.ToString() + "'";
                    else
                        return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Codes 0 and 3 to 5 need no data; 1 looks up the folder caption, and 2 needs idfolder as
        /// "number/year" and emails holding the company number.
        /// </summary>
        public static string obtenerTextoAccion(string instancia, int cod_ope, object idaccion, object idfolder, object emails)
        {
            if (idaccion == null)
                return null;

            treeview tv;
            switch (idaccion.ToString())
            {
                case "0":
                    return ReglasCorreo.GetAccion(ReglasCorreo.acciones.eliminar);
                case "1":
                    if (idfolder != null && !(idfolder is System.DBNull) && (tv = ServicioCorreo.obtenerCarpetaRegla(instancia, idfolder.ToString(), cod_ope)) != null)
                        return ReglasCorreo.GetAccion(ReglasCorreo.acciones.mover) + " '" + tv.Caption + "'";
                    else
                        return null;
                case "2":
                    string sexpr = null;
                    string semails = null;

                    if (idfolder != null && !(idfolder is System.DBNull) && (sexpr = idfolder.ToString()).Contains("/") &&
                        emails != null && !(emails is System.DBNull) && !string.IsNullOrEmpty(semails = emails.ToString()))
                    {
                        // Only the first two parts are used, so "12/34/5" reads as number 12 and
                        // year 34.
                        string[] ss = sexpr.Split('/');

                        // Parse errors, lookup exceptions and a null result (through
                        // exp.expediente) all end in the catch and give null.
                        try
                        {
                            expedien exp = ServicioExpedientes.buscarExpediente(instancia, Convert.ToInt32(semails), Convert.ToInt32(ss[0]), Convert.ToInt32(ss[1]), true);
                            return ReglasCorreo.GetAccion(ReglasCorreo.acciones.pasaraexpediente) + " " + exp.expediente + "/" + exp.iyear + " de la empresa " + semails;
                        }
                        catch
                        {
                            return null;
                        }
                    }
                    else
                        return null;
                case "3":
                    return ReglasCorreo.GetAccion(ReglasCorreo.acciones.pasaradocumentos);
                case "4":
                    return ReglasCorreo.GetAccion(ReglasCorreo.acciones.etiquetar);
                case "5":
                    return ReglasCorreo.GetAccion(ReglasCorreo.acciones.marcarcomoleido);
                default:
                    return null;
            }
        }

        public static string obtenerTextoRegla(string instancia, int cod_ope, object oaplicarA, object idcondicion, object condicion, object idaccion, object idfolder, object emails, List<condicionesreglasmail> listaCondiciones)
        {
            // The enum member's name is shown to the user in the sentence below, except for ambos.
            reglasmail.enumAplicarA aplicarA = (reglasmail.enumAplicarA)Convert.ToInt16(oaplicarA);

            string texto;
            if (aplicarA == reglasmail.enumAplicarA.ambos)
                texto = "Esta regla se aplicará a todos los mensajes Recibidos y Enviados.";
            else
                texto = "Esta regla se aplicará a todos los mensajes " + aplicarA.ToString() + ".";

            texto += System.Environment.NewLine + System.Environment.NewLine + "Condición: " + System.Environment.NewLine;

            string Condicion = obtenerTextoCondicion(instancia, cod_ope, idcondicion, condicion);

            if (Condicion == null)
                return "La regla no está bien definida";

            bool haycondicion = false;
            // An empty main condition adds the no-condition text only when there are no extra
            // conditions to list instead.
            if (Condicion == "")
            {
                if (listaCondiciones == null || listaCondiciones.Count == 0)
                    texto += ReglasCorreo.GetCondicion((ReglasCorreo.condiciones)0);
            }
            else
            {
                texto += Condicion;
                haycondicion = true;
            }
            if (listaCondiciones != null)
            {
                foreach (condicionesreglasmail csmail in listaCondiciones)
                {
                    object oidcondicion = csmail.idcondicion;
                    string scondicion = csmail.condicion;

                    string Condicion2 = obtenerTextoCondicion(instancia, cod_ope, oidcondicion, scondicion);
                    if (Condicion2 != null)
                    {
                        // The first condition written gets no prefix; every later one goes on a
                        // new line starting with "y ".
                        texto += (haycondicion ? System.Environment.NewLine + "y " : "") + Condicion2;
                        haycondicion = true;
                    }
                    else
                        return "La regla no está bien definida";
                }
            }

            texto += System.Environment.NewLine + System.Environment.NewLine;

            texto += "Acción: " + System.Environment.NewLine;

            // Condicion is reused here to hold the action text.
            Condicion = obtenerTextoAccion(instancia, cod_ope, idaccion, idfolder, emails);

            if (Condicion == null)
                return "La regla no está bien definida";
            else
                texto += Condicion;

            return texto;
        }
    }
}
