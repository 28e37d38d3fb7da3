/*
 * Carries one accounting account keyed by the numcta string, with name, contact and bank fields
 * and the tax settings idiva, claseiva, recargo, igic, idirpf and tipoirpf. The tax fields are
 * nullable, so an unset value stays apart from false or zero, and nothing here checks them against
 * each other.
 */
using System;

namespace Modelo.Entidades
{
    public class cuentas
    {
        public cuentas()
        {

        }

        public string numcta { get; set; }

        public string descripcion { get; set; }

        public string nif { get; set; }

        public string numerolargo { get; set; }

        public string domicilio { get; set; }

        public string poblacion { get; set; }

        public string provincia { get; set; }

        public string codpostal { get; set; }

        public string nacionalidad { get; set; }

        public string telefono1 { get; set; }

        public string telefono2 { get; set; }

        public string telefono3 { get; set; }

        public string fax { get; set; }

        public string movil { get; set; }

        public string email { get; set; }

        public string pagweb { get; set; }

        public string cuentabanco { get; set; }

        public string notas { get; set; }


        /// <summary>
        /// Puede ser nulo (Null) para cuentas individuales no acogidas a régimen especial del Agricultura.
        /// </summary>
        public Nullable<int> idiva { get; set; }
        
        public Nullable<int> claseiva { get; set; }

        /// <summary>
        /// recargo and igic are Nullable&lt;bool&gt;, so null, false and true are three states that
        /// callers must each handle.
        /// </summary>
        public Nullable<bool> recargo { get; set; }
        
        public Nullable<bool> igic { get; set; }

        public Nullable<int> idirpf { get; set; }
        
        /// <summary>
        /// Valores permitidos: 1=Profesional 2=Arrendamiento 3=Actividad Agricola 4=Criterios caja 5=Capit.acciones -1=Sin retención
        /// </summary>
        public Nullable<short> tipoirpf { get; set; }

        /// <summary>
        /// IBAN is held apart from cuentabanco; this class keeps no link between the two.
        /// </summary>
        public string IBAN { get; set; }





    }
}
