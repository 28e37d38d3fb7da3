-- ClinicaSaludReproductiva: the diagnoses of a case file (Id_Expediente): description and date (Diagnosticos); Id_Diagnostico is the identity.
CREATE TABLE [dbo].[Diagnostico] (
    [Id_Diagnostico] int IDENTITY(1,1) NOT NULL,
    [Descripcion] nvarchar(max) NULL,
    [Fecha] date NULL,
    [Id_Expediente] int NULL,
    CONSTRAINT [PK_Diagnostico] PRIMARY KEY CLUSTERED ([Id_Diagnostico] ASC)
)
GO
