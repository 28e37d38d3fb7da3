/*
 * Declares the nested helper types of this partial user control: a pair of label strings, a
 * description of where data comes from, and the public list of tab kinds. A source built with the
 * four-argument constructor is a table, and one built from a single string is a file.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaOtrosDatos : UserControl
    {
        private static string MODIFICAR_ETIQUETA = "Modificar Etiqueta";

        /// <summary>
        /// Being a struct, each assignment or argument pass copies both fields, so edits to a copy
        /// leave the original unchanged.
        /// </summary>
        private struct TuplaEtiqueta
        {
            public string campo;
            public string predefinido;

            public TuplaEtiqueta(string campo, string predefinido)
            {
                this.campo = campo;
                this.predefinido = predefinido;
            }
        }

        private class Fuente
        {
            public Tipo tipo;
            public enum Tipo { Tabla, Fichero }

            public string origen;
            public string campo;
            public int numEmpresa;
            public bool comun;

            public Fuente(string origen, string campo, int numEmpresa, bool comun)
            {
                this.tipo = Tipo.Tabla;
                this.origen = origen;
                this.campo = campo;
                this.numEmpresa = numEmpresa;
                this.comun = comun;
            }

            /// <summary>
            /// Only origen is set here, so campo stays null, numEmpresa 0 and comun false.
            /// </summary>
            public Fuente(string origen)
            {
                this.tipo = Tipo.Fichero;
                this.origen = origen;
            }
        }

        /// <summary>
        /// Values take the numbers 0 to 11 in declaration order, so inserting or reordering members
        /// changes the numbers of the ones after them.
        /// </summary>
        public enum TipoPestaña
        {
            Expediente,
            Clientes_1,
            Clientes_2,
            Clientes_3,
            Articulo_OtrosDatos,
            Articulo_Propiedades,
            Facturas_Recibidas,
            Contactos_OtrosDatos,
            Pestaña1,
            Pestaña2,
            Asegurados,
            Contrarios
        }
    }
}
