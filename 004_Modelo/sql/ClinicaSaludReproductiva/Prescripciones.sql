-- ClinicaSaludReproductiva: the prescriptions of a case file (Id_Expediente) by a doctor (Id_Medico) for a treatment, with their dates and state (Nuevo_Prescripcion); Id_Prescripcion is the identity.
CREATE TABLE [dbo].[Prescripciones] (
    [Id_Prescripcion] int IDENTITY(1,1) NOT NULL,
    [Id_Expediente] int NULL,
    [Id_Medico] int NULL,
    [Id_Tratamiento] int NULL,
    [Fecha_Prescripcion] datetime NULL,
    [Fecha_Inicio] datetime NULL,
    [Fecha_Fin] datetime NULL,
    [Observaciones] nvarchar(max) NULL,
    [Estado] nvarchar(255) NULL,
    CONSTRAINT [PK_Prescripciones] PRIMARY KEY CLUSTERED ([Id_Prescripcion] ASC)
)
GO
