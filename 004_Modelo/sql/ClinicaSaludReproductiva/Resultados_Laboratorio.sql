-- ClinicaSaludReproductiva: the laboratory results of a patient (Id_Paciente) by a laboratory worker (ID_Laboratorista): kind of test, results and date (Resultados_Laboratorios); Id_Resultados is the identity.
CREATE TABLE [dbo].[Resultados_Laboratorio] (
    [Id_Resultados] int IDENTITY(1,1) NOT NULL,
    [Tipo_Estudio] nvarchar(255) NULL,
    [Id_Paciente] int NULL,
    [ID_Laboratorista] int NULL,
    [Resultados] nvarchar(max) NULL,
    [fecha] date NULL,
    CONSTRAINT [PK_Resultados_Laboratorio] PRIMARY KEY CLUSTERED ([Id_Resultados] ASC)
)
GO
