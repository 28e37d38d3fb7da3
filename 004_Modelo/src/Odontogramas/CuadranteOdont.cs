namespace Modelo.Odontogramas
{
    public enum CuadranteOdont
    {
        Todos = 0,
        SuperiorIzquierdo = 1,
        SuperiorDerecho = 2,
        InferiorIzquierdo = 3,
        InferiorDerecho = 4
    }
}
