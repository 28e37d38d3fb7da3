-- ClinicaSaludReproductiva: a case file's (Id_Expediente) background entries: kind, description, severity and date (Nuevo_Antecedente); Id_Antecedente is the identity.
CREATE TABLE [dbo].[Antecedentes] (
    [Id_Antecedente] int IDENTITY(1,1) NOT NULL,
    [Id_Expediente] int NULL,
    [Tipo] nvarchar(255) NULL,
    [Descripcion] nvarchar(max) NULL,
    [Gravedad] nvarchar(255) NULL,
    [Fecha_Registro] datetime NULL,
    CONSTRAINT [PK_Antecedentes] PRIMARY KEY CLUSTERED ([Id_Antecedente] ASC)
)
GO
