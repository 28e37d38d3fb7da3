-- advAboUsu: the vaccines of each patient (icodcli): description, age in months, dose, planned date, done flag and date, and the user who gave it; id is the identity.
CREATE TABLE [dbo].[vacunas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [meses] int NULL,
    [dosis] nvarchar(255) NULL,
    [notas] nvarchar(max) NULL,
    [fechaVacuna] datetime NULL,
    [realizada] bit NOT NULL DEFAULT ((0)),
    [fechaRealizacion] datetime NULL,
    [icodsubusu] int NULL,
    CONSTRAINT [PK_vacunas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
