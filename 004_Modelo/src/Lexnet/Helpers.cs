/*
 * Helper routines for the Lexnet screens. They turn exceptions from Lexnet calls into a user
 * message and an error code, and they fill WinForms combo boxes with communities, provinces and
 * professional colleges. Each combo loader clears the list, puts a '<Seleccionar>' placeholder at
 * index 0 and adds items from TablasLexnet or from the Lexnet service. It then picks the selected
 * index through a matching private helper. The province and college loaders select the single real
 * entry on their own when the default matches nothing and the list holds only the placeholder plus
 * one item.
 */
using Modelo.Lexnet.AccesoServicios;
using Modelo.Lexnet.Datos;
using Modelo.Lexnet.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using static Modelo.Lexnet.ConfiguracionLexnet;

namespace Modelo.Lexnet
{
    public class tipoProfesional
    {
        public string nombre { get; set; }
        public LexnetColegioProfesional.TipoColegio tipoColegio { get; set; }
        public CatalogosLexnet.TipoEntidad tipoEntidad { get; set; }
        public TiposRol tipoRol { get; set; }
    }
    public class detallesRol
    {
        
        public string entidad { get; set; }
        public string partidoJudicial { get; set; }
        public string profesional { get; set; }
    }
    public static class Auxiliar
    {
        /// <summary>
        /// Walks the exception chain from outer to inner. At each level, a WebException with
        /// SecureChannelFailure, SendFailure or Timeout status ends the walk with its message;
        /// otherwise the walk moves on to InnerException. Only the innermost exception is checked
        /// for an AccesoServiciosException code. Each recursive call resets both out values, so
        /// nothing set at outer levels survives. Returns false only for SecureChannelFailure.
        /// </summary>
        public static bool sobreescribirExcepcion(Exception ex, out string overrideMessage, out string codError)
        {
            overrideMessage = "";
            codError = "MN_DESCONOCIDO";//Codigo de Error con un valor por defecto

            //Mensajes de Error para los errores HTTP
            if (ex is System.Net.WebException)
            {
                var webException = (System.Net.WebException)ex;
                if (webException.Status == System.Net.WebExceptionStatus.SecureChannelFailure)
                {
                    overrideMessage = "No se ha podido acceder al certificado. Introduzca la tarjeta y vuelva a intentarlo.";
                    return false;
                }
                else if (webException.Status == System.Net.WebExceptionStatus.SendFailure)
                {
                    overrideMessage = "El servidor de Lexnet parece no estar activo. Inténtelo de nuevo pasados unos minutos.";
                    codError = "LEXNET_CAIDO";
                    return true;
                }
                else if (webException.Status == System.Net.WebExceptionStatus.Timeout)
                {
                    overrideMessage = "El servidor de Lexnet está tardando demasiado en responder. Inténtelo de nuevo pasados unos minutos.";
                    codError = "LEXNET_LENTITUD";
                    return true;
                }
            }
            // An exception that wraps a WebException with Timeout status is handled on the second
            // pass and yields LEXNET_LENTITUD.
            if (ex.InnerException != null) return sobreescribirExcepcion(ex.InnerException, out overrideMessage, out codError);
            else
            {
                if (ex is AccesoServiciosException)
                {
                    var lexnetException = (AccesoServiciosException)ex;
                    // Codes not listed leave the message empty and codError at MN_DESCONOCIDO.
                    // 20000000 and 20001001 set only the code, with no message.
                    switch (lexnetException.error.codigo)
                    {
                        case "20000005":
                            overrideMessage = "Lexnet no reconoce esta aplicación. Es posible que necesite actualizar el programa. Por favor, contacte con SELBENOR.";
                            codError = "MN_ID_APLICACION"; break;
                        case "20000000":
                        case "20001001":
                            codError = "LEXNET_DESCONOCIDO"; break;
                        case "20901014"://La clase de persona del firmante no esta autorizada para firmar en la plataforma.
                            codError = "LEXNET_PLATAFORMA_FIRMA"; break;
                    }

                }

                return true;
            }
        }
        #region Carga combos
        public static void CargarComboColegiosProfesionales(System.Windows.Forms.ComboBox combo,
            string codigoComunidad, provinciasProvincia provinciaSeleccionada,
            LexnetColegioProfesional.TipoColegio tipoColegio = LexnetColegioProfesional.TipoColegio.Procuradores,
            string valorDefecto = null)
        {
            combo.DisplayMember = "denominacionSimple";
            combo.ValueMember = "dn";
            combo.Items.Clear();
            // The placeholder has an empty dn, so getIndiceColegioProfesional treats matching it
            // the same as finding nothing.
            combo.Items.Add(new LexnetColegioProfesional() { dn = "", nombre = "<Seleccionar>", partidoJudicial = "" });

            var listaProvincias = new List<provinciasProvincia>();

            // A selected province (non-empty codigo) is used alone. Otherwise the community's
            // provinces are used, or every province when codigoComunidad is empty. Only the
            // province codes are sent to buscarColegiosProfesionales.
            if (string.IsNullOrEmpty(provinciaSeleccionada.codigo))
            {
                if (string.IsNullOrEmpty(codigoComunidad))
                    listaProvincias = TablasLexnet.ListaProvincias;
                else listaProvincias = TablasLexnet.ListaProvinciasPorComunidad(codigoComunidad);
            }
            else listaProvincias.Add(provinciaSeleccionada);

            combo.Items.AddRange(GlobalesLexnet.servicioLexnet.buscarColegiosProfesionales(GlobalesLexnet.propiedades,
                tipoColegio, listaProvincias.Select(x => x.codigo).ToList()).ToArray());


            combo.SelectedIndex = getIndiceColegioProfesional(combo, valorDefecto);
        }

        /// <summary>
        /// A match on dn returns that item's index. No match, or a match with an empty dn, returns
        /// 1 when exactly one college was loaded (Count 2) and 0 otherwise.
        /// </summary>
        private static int getIndiceColegioProfesional(System.Windows.Forms.ComboBox combo, string codigo)
        {
            var colegio = combo.Items.OfType<LexnetColegioProfesional>()
                .Where(x => x.dn == codigo)
                .FirstOrDefault();

            if (string.IsNullOrEmpty(colegio?.dn))
            {
                if (combo.Items.Count == 2) return 1;//Si solo hay un colegio, lo selecciona directamente. 0 + 1(el de Seleccionar).
                else return 0;//Deja seleccionado "Seleccionar"
            }


            return combo.Items.IndexOf(colegio);
        }

        public static void cargarComboComunidades(System.Windows.Forms.ComboBox combo, string valorDefecto = null)
        {
            combo.DisplayMember = "denominacion";
            combo.ValueMember = "codigo";
            combo.Items.Clear();
            combo.Items.Add(new comunidadesAutonomasComunidadAutonomaMN() { codigo = "", codigoCatalogo = "", denominacion = "<Seleccionar>" });
            foreach (var item in TablasLexnet.ListaComunidades)
                combo.Items.Add(item);

            combo.SelectedIndex = getIndiceComunidad(combo, valorDefecto);
        }

        /// <summary>
        /// valorDefecto is compared with codigoCatalogo, not with codigo, the ValueMember. With no
        /// match the placeholder stays selected, and a single community is never selected
        /// automatically.
        /// </summary>
        private static int getIndiceComunidad(System.Windows.Forms.ComboBox combo, string codigo)
        {
            var comunidad = combo.Items.OfType<comunidadesAutonomasComunidadAutonomaMN>()
                .Where(x => x.codigoCatalogo == codigo)
                .FirstOrDefault();
            if (comunidad == null) return 0;

            return combo.Items.IndexOf(comunidad);
        }

        public static void cargarComboProvincias(System.Windows.Forms.ComboBox combo, string codigoComunidad, string valorDefecto = null)
        {
            combo.DisplayMember = "denominacion";
            combo.ValueMember = "codigo";
            combo.Items.Clear();

            var listaProvincias = new List<provinciasProvincia>();
            if (string.IsNullOrEmpty(codigoComunidad))
                listaProvincias = TablasLexnet.ListaProvincias;
            else listaProvincias = TablasLexnet.ListaProvinciasPorComunidad(codigoComunidad);

            combo.Items.Add(new provinciasProvincia() { codigo = "", denominacion = "<Seleccionar>" });
            foreach (var item in listaProvincias)
                combo.Items.Add(item);

            combo.SelectedIndex = getIndiceProvincia(combo, valorDefecto);
        }

        /// <summary>
        /// A valorDefecto of "" matches the placeholder itself and returns 0 even when only one
        /// province is listed. Only a code that matches no item leads to picking index 1 when Count
        /// is 2.
        /// </summary>
        private static int getIndiceProvincia(System.Windows.Forms.ComboBox combo, string codigo)
        {
            var provincia = combo.Items.OfType<provinciasProvincia>()
                .Where(x => x.codigo == codigo)
                .FirstOrDefault();
            if (provincia == null)
            {
                if (combo.Items.Count == 2) return 1;//Si solo hay una provincia, la selecciona directamente. 0 + 1 (el de seleccionar).
                else return 0;//Deja seleccionado "Seleccionar"
            }


            return combo.Items.IndexOf(provincia);
        }
        #endregion
    }






}
