-- ClinicaSaludReproductiva: the case files: clinical history of a patient (Id_Paciente) with a doctor (Id_Medico) (Expedientes); Id_Expediente is the identity.
CREATE TABLE [dbo].[Expediente] (
    [Id_Expediente] int IDENTITY(1,1) NOT NULL,
    [Historial_Clinico] nvarchar(max) NULL,
    [Id_Paciente] int NULL,
    [Id_Medico] int NULL,
    CONSTRAINT [PK_Expediente] PRIMARY KEY CLUSTERED ([Id_Expediente] ASC)
)
GO
