-- advAboUsu: the predefined test forms (formularios de pruebas): reference, description, the action type it proposes and its class; id is the identity.
CREATE TABLE [dbo].[pruebasformulario] (
    [id] int IDENTITY(1,1) NOT NULL,
    [referencia] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [tipo] nvarchar(255) NULL,
    [clase] int NULL,
    [eliminado] bit NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_pruebasformulario] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
