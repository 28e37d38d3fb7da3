namespace Modelo.Odontogramas
{
    /// <summary>
    /// Tooth face (cara) an odontogram treatment applies to, as stored in segodont.cara. Codes 0
    /// to 19 and Todas (-1) are the ones HistorialPeriodontograma.obtenerSecciones maps; 20 to 31
    /// continue the list with the distal and mesial combinations. Historial.obtenerSecciones turns
    /// each one into its five-slot mask (vestibular, lingual/palatal, mesial 1/distal 2,
    /// occlusal/incisal, radicular).
    /// </summary>
    public enum Seccion
    {
        VestibularSimetrico = 0,
        LinguoPalatinoSimetrico = 1,
        MesialSimetrico = 2,
        DistalSimetrico = 3,
        OclusalIncisalSimetrico = 4,
        VestibularLinguoPalatino = 5,
        VestibularOclusalIncisal = 6,
        OclusalIncisalRadicular = 7,
        MesialOclusalIncisal = 8,
        DistalOclusalIncisal = 9,
        VestibularLinguopalatinoOclusal = 10,
        RadicularSimetrico = 11,
        VestibularRadicular = 12,
        LinguoPalatinoRadicular = 13,
        VestibularMesial = 14,
        LinguoPalatinoMesial = 15,
        VestibularLinguopalatinoMesial = 16,
        CompletoMesial = 17,
        VestibularLinguopalatinoRadicular = 18,
        VestibularLinguopalatinoOclusalIncisal = 19,
        VestibularDistal = 20,
        LinguoPalatinoDistal = 21,
        VestibularOclusalIncisalDistal = 22,
        LinguoPalatinoOclusalIncisalDistal = 23,
        DistalRadicular = 24,
        DistalOclusalIncisalRadicular = 25,
        VestibularMesialRadicular = 26,
        LinguoPalatinoMesialRadicular = 27,
        VestibularMesialOclusalIncisal = 28,
        LinguoPalatinoMesialOclusalIncisal = 29,
        LinguoPalatinoMesialOclusalIncisalRadicular = 30,
        CompletoRadicular = 31,
        Todas = -1
    }
}
