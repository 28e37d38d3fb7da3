namespace Modelo.Lexnet.Entidades
{
	/// <summary>
	/// Valores de LexnetSujetos.tipoSujeto.
	/// </summary>
	public enum TipoSujetoLexnet
	{
		ORGANO = 1,
		PROFESIONAL = 2
	}
}
