/*
 * Looks up the primary email addresses for one record and returns them as a single string, or an
 * empty string when none remain. The file type chooses the mail category for the lookup. When
 * several addresses are found, the list is passed through ComprobarCorreosBloqueados and whatever
 * it returns is joined. A single address is checked directly against email blocking.
 */
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraScheduler;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Web.UI;
using System.Windows.Forms;

namespace Comun.Juridico
{
    public class AuxiliarJuridico
    {
        /// <summary>
        /// Members carry explicit values 0 to 3, so their integer form stays the same even if the
        /// members are reordered.
        /// </summary>
        public enum TipoVista
        {
            SoloRejilla = 0,
            RejillaSeleccion = 1,
            RejillaSoloSeleccion = 2,
            RejillaSoloEdicion = 3
        }

        public static String ObtenerCorreosPrincipales(string instancia, int numEmpresa, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero tipo, int icodigo)
        {
            
                String email = "";
                // This starts at the enum's zero value, and only a Plantilla file type changes it,
                // so every other type is sent to the lookup as 0.
                Modelo.Servicios.ServicioCorreo.ServicioDiremail.TipoCorreo tipocorreo = 0;

                if (tipo == Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Plantilla)
                {
                    tipocorreo = Modelo.Servicios.ServicioCorreo.ServicioDiremail.TipoCorreo.Icontrato;
                }

                DataTable dtCorreos = Modelo.Factorias.Servicios.ServicioDiremail.ObtenerListaDiremailPrincipal(instancia, numEmpresa, (int)tipocorreo, icodigo);

                // No primary address found yields an empty string, the same result as when
                // everything is blocked.
                if (dtCorreos.Rows.Count == 0)
                {
                    return "";
                }
                else
                {
                    if (dtCorreos.Rows.Count > 1)
                    {

                        List<string> correos = new List<string>();

                        foreach (DataRow dr in dtCorreos.Rows)
                        {
                            correos.Add(dr["email"].ToString());
                        }

                        // Every found address is passed in, and only the addresses this call
                        // returns are kept; an empty result yields an empty string.
                        List<string> correosbloqueados = Comun.Auxiliar.EnviarDatos.ComprobarCorreosBloqueados(numEmpresa, correos, true);

                        if (correosbloqueados.Count == 0) return "";

                        foreach (string correo in correosbloqueados)
                        {
                            // Each address gets its own trailing separator, so returned "a" and
                            // "b" become "a; b; ".
                            email += correo + "; ";
                        }

                    }
                    else
                    {
                        // A lone address is checked against EMAIL blocking for this instance and
                        // company, and is dropped if it is blocked.
                        if (Modelo.Factorias.Servicios.ServicioBloqueoComunicaciones.esValorBloqueado(instancia, numEmpresa, Modelo.Servicios.ServicioBloqueoComunicaciones.ServicioBloqueoComunicaciones.TipoBloqueoComunicaciones.EMAIL, dtCorreos.Rows[0]["email"].ToString()))
                        {
                            return "";
                        }

                        email = dtCorreos.Rows[0]["email"].ToString();
                    }
                }
                return email;
        }

    }

    


}
