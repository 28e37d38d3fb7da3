/*
 * Extends the autonomous-community XML type with an unqualified codigoCatalogo element, which
 * getIndiceComunidad compares with the default value when choosing the selected community.
 */
using System.Xml.Serialization;

namespace Modelo.Lexnet
{
    public class comunidadesAutonomasComunidadAutonomaMN : comunidadesAutonomasComunidadAutonoma
    {
        private string codigoCatalogoField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string codigoCatalogo
        {
            get
            {
                return this.codigoCatalogoField;
            }
            set
            {
                this.codigoCatalogoField = value;
            }
        }
    }
}
