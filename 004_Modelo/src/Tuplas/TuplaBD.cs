using System;

namespace Modelo.Tuplas {
    /// <summary>
    /// A struct, so default(TuplaBD) has numEmpresa 0 and is treated as the advAboCom database.
    /// </summary>
    public struct TuplaBD {
		
		/// <summary>
		/// CodigoInstancia que identifica a una base de datos del servidor OmegaServer
		/// </summary>
		public string instancia;
		
		/// <summary>
		/// Código de empresa si correspondiera. No podemos poner en constructor sin valor En C#
		/// Hay un error 0 que puede significar que (ya previemos al empezar a referirnos a varias empresas),
		/// no se ha informado el parámetro.
		/// </summary>
		public Int32 numEmpresa;
		
		/// <summary>
		/// Zero also means the company number was not given, so the two cases cannot be told apart.
		/// </summary>
		private const int NUMEMPRESA_ADVABOCOM = 0;
		
		/// <summary>
		/// Si es NUMEMPRESA_ADVABOCOM es la base de datos advAboCom
		/// Si es cualquier otro numero es advAboUsuX, ejemplo advAboUsu1
		/// </summary>
		public bool esAdvabocom {
			get { return this.numEmpresa == NUMEMPRESA_ADVABOCOM; }
		}
		
		/// <summary>
		///  Devuelve el nombre completo de la base de datos, combinando la instancia seleccionda y el 
		///  numero de empresa
		/// </summary>
		public string NombreCompleto {
			// With no separator, instancia "X" and company 3 give "XadvAboUsu3"; company 0 gives
			// "XadvAboCom".
			get { return instancia + (esAdvabocom ? "advAboCom" : "advAboUsu" + numEmpresa.ToString()); } 
		}
		
		/// <summary>
		/// Constructor que se usa en los escritorios
		/// </summary>
		/// <param name="instancia"></param>
		public TuplaBD(string instancia): 
			this(instancia, 0) {  
		}

		/// <summary>
		/// Constructor que usa la aplicación web
		/// </summary>
		/// <param name="instancia">Instancia de la base de datos</param>
		/// <param name="numEmpresa">
		/// Numero de empresa de la base de datos
		/// Si el número de empresa es NUMEMPRESA_ADVABOCOM es la base de datos advAboCom. Si es otro es advAboUsuX
		/// </param>
		public TuplaBD (string instancia, Int32 numEmpresa) {
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
		}
    }
}
