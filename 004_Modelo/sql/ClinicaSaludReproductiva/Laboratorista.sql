-- ClinicaSaludReproductiva: the laboratory staff: name and contact data (Laboratoristas); ID_Laboratorista is the identity.
CREATE TABLE [dbo].[Laboratorista] (
    [ID_Laboratorista] int IDENTITY(1,1) NOT NULL,
    [Nombre] nvarchar(255) NULL,
    [Telefono] nvarchar(255) NULL,
    [Correo] nvarchar(255) NULL,
    CONSTRAINT [PK_Laboratorista] PRIMARY KEY CLUSTERED ([ID_Laboratorista] ASC)
)
GO
