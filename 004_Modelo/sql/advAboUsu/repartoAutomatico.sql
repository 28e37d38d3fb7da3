-- advAboUsu: the automatic distribution rules (reparto automático): type, value or range (valor1, valor2) and the rotating pointer to the next user's orden; id is the identity.
CREATE TABLE [dbo].[repartoAutomatico] (
    [id] int IDENTITY(1,1) NOT NULL,
    [tipo] int NULL,
    [valor1] nvarchar(255) NULL,
    [valor2] nvarchar(255) NULL,
    [proximoUsuario] int NULL,
    CONSTRAINT [PK_repartoAutomatico] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
