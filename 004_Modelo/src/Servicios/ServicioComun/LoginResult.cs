/*
 * Carries what a login produces: instance, name, encrypted password, role and role code, company
 * number, web access flag, interface language and program version. All properties have private
 * setters and are filled only by the two constructors. The second constructor also takes an
 * OperadorLogin and copies its language when one is given. Equality uses only Nombre and
 * EncryptedPassword. The hash comes from ToString, which is built from those same two fields, so
 * two equal instances always hash alike.
 */
using System;
using Modelo.Entidades;
using Modelo.Servicios.ServicioComun.Util;
using Modelo.Configuracion;
using Modelo.Gestor;

namespace Modelo.Servicios.ServicioComun
{
    /// <summary>
    /// Runtime serialization needs every field's type, including OperadorLogin and the enums, to be
    /// serializable as well.
    /// </summary>
    [Serializable]
    public class LoginResult
    {
        public enum tipoRol { 
            Operador,
            Cliente,
            AbogadoPropio,
            AbogadoContrario,
            ProcuradorPropio,
            ProcuradorContrario,
            Contrario,
            Colaborador,
            Organismo,
            Paciente,
            Alumno,
            Inmobiliaria
        }

        public string Nombre { get; private set; }
        public string EncryptedPassword { get; private set; }
        public tipoRol Rol { get; private set; }
        public int codigoRol { get; private set; }
        public string instancia { get; private set; }
        public int numEmpresa { get; private set; }
        public OperadorLogin operador { get; private set; }
        public Boolean AccesoWeb { get; private set; }
        public Etiquetas.IdIdioma idioma { get; private set; }
		public Configuracion.ObtenerConfiguracion.version versionPrograma { get; private set; }

        /// <summary>
        /// This constructor leaves operador null and sets idioma to Español explicitly.
        /// </summary>
        public LoginResult(string instancia, string nombre, string encryptedPassword, tipoRol rol, int codigoRol, 
            int numEmpresa, bool accesoWeb, Modelo.Configuracion.ObtenerConfiguracion.version versionPrograma)
        {
            this.instancia = instancia;
            this.Nombre = nombre;
            Rol = rol;
            EncryptedPassword = encryptedPassword;
            this.codigoRol = codigoRol;
            this.numEmpresa = numEmpresa;
            AccesoWeb = accesoWeb;
            idioma = Etiquetas.IdIdioma.Español; // Español por defecto, sobreescrito para los operadores
            this.versionPrograma = versionPrograma;
        }

        /// <summary>
        /// When op is null, operador stays null and idioma is not assigned, so it keeps the default
        /// value of its enum type rather than the Español set by the other constructor.
        /// </summary>
        public LoginResult(string instancia, string nombre, string encryptedPassword, tipoRol rol, int codigoRol, 
            int numEmpresa, bool accesoWeb, OperadorLogin op, Configuracion.ObtenerConfiguracion.version versionPrograma)
        {
            this.instancia = instancia;
            this.Nombre = nombre;
            Rol = rol;
            EncryptedPassword = encryptedPassword;
            this.codigoRol = codigoRol;
            this.numEmpresa = numEmpresa;
            AccesoWeb = accesoWeb;
            this.operador = op;
            if (op != null)
                idioma = op.idioma;
            this.versionPrograma = versionPrograma;
        }
        /// <summary>
        /// GetHashCode hashes this exact text, so changing this format changes every hash value.
        /// </summary>
        public override string ToString()
        {
            string r = "[  nombre = " + Nombre + " | encryptedPassword = " + EncryptedPassword + " ]";
            return r;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an argument of another type, and a null
        /// argument throws NullReferenceException on otro.Nombre. Results that differ only in role,
        /// company or instance compare as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            LoginResult otro = (LoginResult)obj;
            return (Nombre == otro.Nombre) && (EncryptedPassword == otro.EncryptedPassword);
        }

        /// <summary>
        /// The text holds only Nombre and EncryptedPassword, the same fields Equals compares, so
        /// instances that are equal produce the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            string s = this.ToString();
            return s.GetHashCode();
        }
    }
}
