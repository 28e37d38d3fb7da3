/*
 * Turns the place of a Word template in the template folder tree into document-type data and short
 * type codes. SetTipoDocumento reads the top category folder through
 * Nodos.ObtenerNodoTipoDocumento and refines it from substrings of the template path. It then
 * writes the folder name, and for billing-style documents a 0/1 itipo flag, onto a linedcto
 * record. obtenerTipoPlantilla turns such a folder name plus that flag into a short code and
 * throws for names it does not know. PlantillasPorTipo separately lists the folder names offered
 * for a tipoPlantilla value, which depends on whether the program runs as the web application.
 */
using Jam.Shell;
using Modelo;
using Modelo.Conversores;
using Modelo.Configuracion;
using Modelo.Entidades.Plantillas;
using Modelo.Plantillas;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Comun.PlantillasWord.Auxiliar
{
    public class TipoPlantilla
    {
        /// <summary>
        /// Folder names compared case-insensitively with tree node text and with substrings of
        /// template paths. SetTipoDocumento stores one of them as the document type, and
        /// obtenerTipoPlantilla maps them to codes. ABOGADOS_FOLDER and ABOGADO_FOLDER hold the
        /// same text.
        /// </summary>
        public const string EXPEDIEN_FOLDER = "Expedientes";
        public const string CLIENTE_FOLDER = "Clientes";
        public const string ALUMNOS_FOLDER = "Alumnos";
        public const string PACIENTES_FOLDER = "Pacientes";
        public const string PERATENDIDAS_FOLDER = "Personas Atendidas";
        public const string ABOGADOS_FOLDER = "Abogados";
        public const string FACTURAS_FOLDER = "Facturas";
        public const string PROFORMAS_FOLDER = "Proformas";
        public const string ALBARANES_FOLDER = "Albaranes";
        /// <summary>
        /// If this name appears anywhere in a path, every path-based override in SetTipoDocumento
        /// is blocked. "Facturas Recibidas" itself contains "Facturas" and would otherwise match
        /// the invoice rule.
        /// </summary>
        private const string FACTURASR_FOLDER = "Facturas Recibidas";
        public const string PRESUPUESTOS_FOLDER = "Presupuestos";
        public const string PEDIDOS_FOLDER = "Pedidos";
        public const string PARTESTRABAJO_FOLDER = "Órdenes de Trabajo";
        public const string MAILING_FOLDER = "EMailer";
        public const string CONTRARIO_FOLDER = "Contrarios";
        public const string ABOGADO_FOLDER = "Abogados";
        public const string PROCURADOR_FOLDER = "Procuradores";
        public const string CONTACTO_FOLDER = "Contactos";
        public const string PODERES_FOLDER = "Poderes";
        public const string COLABORADOR_FOLDER = "Colaboradores";
        public const string JUZGADO_FOLDER = "Juzgados";
        public const string ORGANISMO_FOLDER = "Organismos";
        public const string BANCO_FOLDER = "Bancos";
        public const string VEHICULO_FOLDER = "Vehiculos";
        public const string MEDIADOR_FOLDER = "Mediadores";
        public const string TALLERES_FOLDER = "Talleres";
        public const string PERITOS_FOLDER = "Peritos";
        public const string INMUEBLES_FOLDER = "Inmuebles";
        public const string NOTARIAS_FOLDER = "Notarias";
        public const string PROMOTORAS_FOLDER = "Promotoras";
        public const string AGENCIAS_FOLDER = "Agencias Inmobiliarias";
        public const string RECIBOS_FOLDER = "Recibos";
        public const string REMESAS_FOLDER = "Remesas";
        public const string RECIBOSREMESADOS_FOLDER = "Recibos Remesados";
        public const string PRODUCTOS_FOLDER = "Oportunidades";
        public const string FICHEROLIBRE1_FOLDER = "Fichero Libre 1";
        public const string FICHEROLIBRE2_FOLDER = "Fichero Libre 2";
        public const string FICHEROLIBRE3_FOLDER = "Fichero Libre 3";
        public const string RECETAS_FOLDER = "Recetas Médicas";
        public const string GESTIONCOBROS_FOLDER = "Gestión de Cobros";
        public const string BONOS_FOLDER = "Bonos";

        /// <summary>
        /// Fills plantilla.tipodocumento and, for some types, plantilla.itipo for the template at
        /// sRutaPlantilla shown as nodoSeleccionado. A null nodoSeleccionado throws on the Parent
        /// access.
        /// </summary>
        public static void SetTipoDocumento(ShellTreeNode nodoSeleccionado, string sRutaPlantilla, linedcto plantilla)
        {
            // Starts from the top category folder name: the ancestor directly below the
            // DocPlant/Todas root, or the selected node itself when its parent is that root.
            var descFolderParent = Nodos.ObtenerNodoTipoDocumento(nodoSeleccionado.Parent, nodoSeleccionado).Text;
            var itipo = -1;
            var sub = string.Empty;
            // -1 means the path is not under a received-invoices folder, and every override below
            // requires that.
            var _recibidaDir = sRutaPlantilla.IndexOf(FACTURASR_FOLDER, StringComparison.CurrentCultureIgnoreCase);

            // The first matching rule wins, so a path containing both Albaranes and Pedidos is
            // typed as Albaranes. These rules let a template in a subfolder take the document
            // folder as its type, as with Clientes\Presupuestos\x.docx under top folder Clientes.
            // The Facturas rule also needs the top folder to be "Oficiales", and the
            // Clientes\Oportunidades rule needs it to be Oportunidades. Any Clientes\Recobros path
            // becomes Clientes.
            if (sRutaPlantilla.IndexOf(ALBARANES_FOLDER, StringComparison.CurrentCultureIgnoreCase) > -1 && _recibidaDir == -1)
                descFolderParent = ALBARANES_FOLDER;
            else if (sRutaPlantilla.IndexOf(PRESUPUESTOS_FOLDER, StringComparison.CurrentCultureIgnoreCase) > -1 && _recibidaDir == -1)
                descFolderParent = PRESUPUESTOS_FOLDER;
            else if (sRutaPlantilla.IndexOf(PEDIDOS_FOLDER, StringComparison.CurrentCultureIgnoreCase) > -1 && _recibidaDir == -1)
                descFolderParent = PEDIDOS_FOLDER;
            else if (sRutaPlantilla.IndexOf(PARTESTRABAJO_FOLDER, StringComparison.CurrentCultureIgnoreCase) > -1 && _recibidaDir == -1)
                descFolderParent = PARTESTRABAJO_FOLDER;
            else if (sRutaPlantilla.IndexOf(PROFORMAS_FOLDER, StringComparison.CurrentCultureIgnoreCase) > -1 && _recibidaDir == -1)
                descFolderParent = PROFORMAS_FOLDER;
            else if (sRutaPlantilla.IndexOf(FACTURAS_FOLDER, StringComparison.CurrentCultureIgnoreCase) > -1 && _recibidaDir == -1 && descFolderParent == "Oficiales")
                descFolderParent = FACTURAS_FOLDER;
            else if (sRutaPlantilla.IndexOf("Clientes\\Oportunidades", StringComparison.CurrentCultureIgnoreCase) > -1 && _recibidaDir == -1 && descFolderParent == PRODUCTOS_FOLDER)
                descFolderParent = CLIENTE_FOLDER;
            else if (sRutaPlantilla.IndexOf("Clientes\\Recobros", StringComparison.CurrentCultureIgnoreCase) > -1 && _recibidaDir == -1)
                descFolderParent = CLIENTE_FOLDER;

            
            // ToLower uses the current culture, as the IndexOf comparisons above do; "Diligencias"
            // is instead compared case-sensitively on the original text.
            var kTd = descFolderParent.ToLower();
            
            // Only these billing-style types get an itipo: 1 when the path contains Clientes
            // anywhere and 0 otherwise. For example, Clientes\Albaranes\a.docx gives Albaranes
            // with itipo 1, which obtenerTipoPlantilla turns into alb_cli.
            // Expedientes\Albaranes\a.docx gives itipo 0 and alb_exp.
            if (kTd == FACTURAS_FOLDER.ToLower() || kTd == PROFORMAS_FOLDER.ToLower() || descFolderParent == "Diligencias" || kTd == ALBARANES_FOLDER.ToLower() || kTd == PRESUPUESTOS_FOLDER.ToLower() || kTd == PEDIDOS_FOLDER.ToLower() || kTd == PARTESTRABAJO_FOLDER.ToLower())
            {
                if (sRutaPlantilla.IndexOf(CLIENTE_FOLDER, StringComparison.CurrentCultureIgnoreCase) > -1)
                    itipo = 1;
                else
                    itipo = 0;
            }

            // Always written, even when no rule matched, so that the top folder name stands as the
            // type.
            plantilla.tipodocumento = descFolderParent;

            // For every other type the existing itipo of plantilla is left unchanged.
            if (itipo > -1)
                plantilla.itipo = itipo;
        }

        /// <summary>
        /// Maps a folder name, compared case-insensitively in the current culture, to a short code;
        /// a null itipo counts as 0. For Facturas, Proformas, Albaranes, Presupuestos, Pedidos,
        /// Órdenes de Trabajo and Diligencias the code depends on itipo, and any value other than 0
        /// or 1 leaves the result empty. A name with no branch throws, and a null stipo throws from
        /// the Equals call.
        /// </summary>
        public static string obtenerTipoPlantilla(string stipo, int? itipo = null)
        {
            var sTipoPlantilla = string.Empty;
            itipo = itipo ?? 0;

            if (stipo.Equals(EXPEDIEN_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "exp";
            else if (stipo.Equals(CLIENTE_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "cli";
            else if (stipo.Equals(ALUMNOS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "alum";
            else if (stipo.Equals(PACIENTES_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "pacientes";
            else if (stipo.Equals(PERATENDIDAS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "peratendidas";
            else if (stipo.Equals(ABOGADOS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "abo";
            else if (stipo.Equals(FACTURAS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
            {
                // itipo 0 gives the _exp code and 1 gives the _cli code; the same pairing repeats
                // for the document types below.
                if (itipo == 0) sTipoPlantilla = "fac_exp";
                else if (itipo == 1) sTipoPlantilla = "fac_cli";
            }
            else if (stipo.Equals(PROFORMAS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
            {
                if (itipo == 0) sTipoPlantilla = "prof_exp";
                else if (itipo == 1) sTipoPlantilla = "prof_cli";
            }
            else if (stipo.Equals(ALBARANES_FOLDER, StringComparison.CurrentCultureIgnoreCase))
            {
                if (itipo == 0) sTipoPlantilla = "alb_exp";
                else if (itipo == 1) sTipoPlantilla = "alb_cli";
            }
            else if (stipo.Equals(PRESUPUESTOS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
            {
                if (itipo == 0) sTipoPlantilla = "pre_exp";
                else if (itipo == 1) sTipoPlantilla = "pre_cli";
            }
            else if (stipo.Equals(PEDIDOS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
            {
                if (itipo == 0) sTipoPlantilla = "ped_exp";
                else if (itipo == 1) sTipoPlantilla = "ped_cli";
            }
            else if (stipo.Equals(PARTESTRABAJO_FOLDER, StringComparison.CurrentCultureIgnoreCase))
            {
                if (itipo == 0) sTipoPlantilla = "parte_exp";
                else if (itipo == 1) sTipoPlantilla = "parte_cli";
            }
            else if (stipo.Equals(MAILING_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "mailing";
            else if (stipo.Equals("Diligencias", StringComparison.CurrentCultureIgnoreCase))
            {
                // Diligencias reuses the plain exp and cli codes instead of a prefixed pair.
                if (itipo == 0) sTipoPlantilla = "exp";
                else if (itipo == 1) sTipoPlantilla = "cli";
            }
            else if (stipo.Equals(CONTRARIO_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "cont";
            else if (stipo.Equals(PROCURADOR_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "proc";
            else if (stipo.Equals(CONTACTO_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "contact";
            else if (stipo.Equals(PODERES_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "pod";
            else if (stipo.Equals(COLABORADOR_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "colabora";
            else if (stipo.Equals(JUZGADO_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "juzga";
            else if (stipo.Equals(ORGANISMO_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "organismo";
            else if (stipo.Equals(BANCO_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "banco";
            else if (stipo.Equals(PERITOS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "peritos";
            else if (stipo.Equals(TALLERES_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "talleres";
            else if (stipo.Equals(INMUEBLES_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "inmuebles";
            else if (stipo.Equals(NOTARIAS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "notarias";
            else if (stipo.Equals(PROMOTORAS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "promotoras";
            else if (stipo.Equals(VEHICULO_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "vehiculos";
            else if (stipo.Equals(AGENCIAS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "agencias";
            else if (stipo.Equals(RECIBOS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "recibos";
            else if (stipo.Equals(REMESAS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "remesas";
            else if (stipo.Equals(RECIBOSREMESADOS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "linereme";
            else if (stipo.Equals(PRODUCTOS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "productos";
            else if (stipo.Equals(FICHEROLIBRE1_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "ficherolibre1";
            else if (stipo.Equals(FICHEROLIBRE2_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "ficherolibre2";
            else if (stipo.Equals(FICHEROLIBRE3_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "ficherolibre3";
            else if (stipo.Equals(RECETAS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "recetas";
            else if (stipo.Equals(GESTIONCOBROS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "prevcobros";
            else if (stipo.Equals(FACTURASR_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "contagastos";
            else if (stipo.Equals(BONOS_FOLDER, StringComparison.CurrentCultureIgnoreCase))
                sTipoPlantilla = "bonos";
            else
                throw new Exception(string.Format("Tipo de plantilla desconocido:{0}", stipo));


            // This is still the initial empty value only when a document type came with an itipo
            // other than 0 or 1.
            return sTipoPlantilla;
        }

        /// <summary>
        /// Lists the template folder names to offer for tipoPlantilla. With no type, the list holds
        /// the users-or-lawyers entry, then Clientes, then Alumnos when verAlumno is 1; a null
        /// verAlumno counts as not 1. Entries are enum names, except Usuarios, which uses
        /// ToDescription.
        /// </summary>
        public static string[] PlantillasPorTipo(tipoPlantilla? tipoPlantilla = null, short? verAlumno = 0)
        {
            var lista = new List<string>(); // Sería más eficiente si supiéramos de antemano cuántos Items tendrá

            if (tipoPlantilla == null)
            {
                // The first entry depends on the configured program version: the web application
                // gets the Usuarios description, and other versions get the Abogados name.
                if (ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.AplicacionWeb)
                    lista.Add(Modelo.Plantillas.tipoPlantilla.Usuarios.ToDescription());
                else
                    lista.Add(Modelo.Plantillas.tipoPlantilla.Abogados.ToString());

                lista.Add(Modelo.Plantillas.tipoPlantilla.Clientes.ToString());

                if (verAlumno == 1) lista.Add(Modelo.Plantillas.tipoPlantilla.Alumnos.ToString());
            }
            else
            {
                switch (tipoPlantilla)
                {
                    // Expedientes adds nothing, so the result is an empty array.
                    case Modelo.Plantillas.tipoPlantilla.Expedientes:
                        break;
                    case Modelo.Plantillas.tipoPlantilla.Alumnos:
                        lista.Add(Modelo.Plantillas.tipoPlantilla.Alumnos.ToString()); break;
                    case Modelo.Plantillas.tipoPlantilla.Clientes:
                        lista.Add(Modelo.Plantillas.tipoPlantilla.Clientes.ToString()); break;
                    case Modelo.Plantillas.tipoPlantilla.PlantillaProyecto:
                        lista.Add(Modelo.Plantillas.tipoPlantilla.PlantillaProyecto.ToString()); break;

                    // Every other type, Abogados included, falls back to the same users-or-lawyers
                    // entry as the null case, without Clientes or Alumnos.
                    default:
                        if (ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.AplicacionWeb)
                            lista.Add(Modelo.Plantillas.tipoPlantilla.Usuarios.ToDescription());
                        else
                            lista.Add(Modelo.Plantillas.tipoPlantilla.Abogados.ToString());
                        break;
                }


            }

            return lista.ToArray();
        }



    }
}
