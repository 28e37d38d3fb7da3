-- advAboUsu: the predefined medical checks, by list (indice) and description; id is the identity.
CREATE TABLE [dbo].[controlesmedicospredef] (
    [id] int IDENTITY(1,1) NOT NULL,
    [indice] int NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [predefinido] bit NULL,
    CONSTRAINT [PK_controlesmedicospredef] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
