-- advAboUsu: the predefined vaccination schedules (indice): description, age in months, dose and notes of each vaccine; id is the identity.
CREATE TABLE [dbo].[vacunasPredefinidas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [indice] int NULL,
    [descripcion] nvarchar(255) NULL,
    [meses] int NULL,
    [dosis] nvarchar(255) NULL,
    [notas] nvarchar(max) NULL,
    CONSTRAINT [PK_vacunasPredefinidas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
